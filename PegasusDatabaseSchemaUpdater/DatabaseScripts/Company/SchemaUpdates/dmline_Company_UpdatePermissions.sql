-- Permissions of table [dmline]: the roles get no grants beyond their membership.
SELECT ''
