-- Permissions of table [dmserv]: the roles get no grants beyond their membership.
SELECT ''
