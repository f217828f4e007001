-- Permissions of table [dmhead]: the roles get no grants beyond their membership.
SELECT ''
