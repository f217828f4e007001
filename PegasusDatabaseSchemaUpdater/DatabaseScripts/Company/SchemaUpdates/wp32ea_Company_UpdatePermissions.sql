-- Permissions of table [wp32ea]: the roles get no grants beyond their membership.
SELECT ''
