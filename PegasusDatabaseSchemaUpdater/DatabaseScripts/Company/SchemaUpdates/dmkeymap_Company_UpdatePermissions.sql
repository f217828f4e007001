-- Permissions of table [dmkeymap]: the roles get no grants beyond their membership.
SELECT ''
