-- Permissions of table [jwipr]: the roles get no grants beyond their membership.
SELECT ''
