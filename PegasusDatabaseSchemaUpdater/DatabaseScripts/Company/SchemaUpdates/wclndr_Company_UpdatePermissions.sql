-- Permissions of table [wclndr]: the roles get no grants beyond their membership.
SELECT ''
