-- Permissions of table [zwximf]: the roles get no grants beyond their membership.
SELECT ''
