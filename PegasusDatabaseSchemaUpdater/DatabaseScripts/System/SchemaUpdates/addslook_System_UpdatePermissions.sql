-- Permissions of table [addslook]: the roles get no grants beyond their membership.
SELECT ''
