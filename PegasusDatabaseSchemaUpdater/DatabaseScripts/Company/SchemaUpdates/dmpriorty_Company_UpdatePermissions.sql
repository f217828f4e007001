-- Permissions of table [dmpriorty]: the roles get no grants beyond their membership.
SELECT ''
