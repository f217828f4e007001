-- Permissions of table [dmsstage]: the roles get no grants beyond their membership.
SELECT ''
