-- Permissions of table [ctran]: the roles get no grants beyond their membership.
SELECT ''
