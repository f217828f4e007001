-- Permissions of table [ntran]: the roles get no grants beyond their membership.
SELECT ''
