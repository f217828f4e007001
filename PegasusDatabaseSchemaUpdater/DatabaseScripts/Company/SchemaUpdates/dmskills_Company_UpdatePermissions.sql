-- Permissions of table [dmskills]: the roles get no grants beyond their membership.
SELECT ''
