-- Permissions of table [litran]: the roles get no grants beyond their membership.
SELECT ''
