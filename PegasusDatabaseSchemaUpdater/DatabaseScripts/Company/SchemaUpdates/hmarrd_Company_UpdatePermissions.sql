-- Permissions of table [hmarrd]: the roles get no grants beyond their membership.
SELECT ''
