-- Permissions of table [dmaddr]: the roles get no grants beyond their membership.
SELECT ''
