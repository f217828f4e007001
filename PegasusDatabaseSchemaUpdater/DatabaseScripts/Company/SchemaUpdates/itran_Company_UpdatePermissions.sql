-- Permissions of table [itran]: the roles get no grants beyond their membership.
SELECT ''
