-- Permissions of table [dmtran]: the roles get no grants beyond their membership.
SELECT ''
