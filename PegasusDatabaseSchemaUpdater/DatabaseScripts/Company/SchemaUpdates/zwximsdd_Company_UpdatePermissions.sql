-- Permissions of table [zwximsdd]: the roles get no grants beyond their membership.
SELECT ''
