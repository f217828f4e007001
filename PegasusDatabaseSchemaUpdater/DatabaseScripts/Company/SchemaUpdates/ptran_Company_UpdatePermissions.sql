-- Permissions of table [ptran]: the roles get no grants beyond their membership.
SELECT ''
