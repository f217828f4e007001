-- Permissions of table [dmgroup]: the roles get no grants beyond their membership.
SELECT ''
