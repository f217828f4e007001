-- Permissions of table [dmcview]: the roles get no grants beyond their membership.
SELECT ''
