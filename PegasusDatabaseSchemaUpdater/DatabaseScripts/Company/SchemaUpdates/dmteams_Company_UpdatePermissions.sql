-- Permissions of table [dmteams]: the roles get no grants beyond their membership.
SELECT ''
