-- Permissions of table [dmservtype]: the roles get no grants beyond their membership.
SELECT ''
