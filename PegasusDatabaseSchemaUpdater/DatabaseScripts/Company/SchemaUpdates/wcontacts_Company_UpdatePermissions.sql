-- Permissions of table [wcontacts]: the roles get no grants beyond their membership.
SELECT ''
