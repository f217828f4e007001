-- Permissions of table [dmcontprps]: the roles get no grants beyond their membership.
SELECT ''
