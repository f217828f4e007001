-- Permissions of table [dmcomp]: the roles get no grants beyond their membership.
SELECT ''
