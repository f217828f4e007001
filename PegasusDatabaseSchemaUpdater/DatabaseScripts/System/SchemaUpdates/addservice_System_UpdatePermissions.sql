-- Permissions of table [addservice]: the roles get no grants beyond their membership.
SELECT ''
