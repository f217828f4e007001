-- Permissions of table [dmengskill]: the roles get no grants beyond their membership.
SELECT ''
