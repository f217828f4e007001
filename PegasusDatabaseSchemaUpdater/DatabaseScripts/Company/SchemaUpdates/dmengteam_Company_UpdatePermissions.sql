-- Permissions of table [dmengteam]: the roles get no grants beyond their membership.
SELECT ''
