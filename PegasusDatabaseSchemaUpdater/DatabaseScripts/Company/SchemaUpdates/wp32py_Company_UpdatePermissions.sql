-- Permissions of table [wp32py]: the roles get no grants beyond their membership.
SELECT ''
