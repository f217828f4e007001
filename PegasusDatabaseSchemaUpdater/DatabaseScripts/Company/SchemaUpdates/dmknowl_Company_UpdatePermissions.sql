-- Permissions of table [dmknowl]: the roles get no grants beyond their membership.
SELECT ''
