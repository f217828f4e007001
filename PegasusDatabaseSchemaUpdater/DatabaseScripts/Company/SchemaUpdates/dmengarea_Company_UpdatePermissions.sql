-- Permissions of table [dmengarea]: the roles get no grants beyond their membership.
SELECT ''
