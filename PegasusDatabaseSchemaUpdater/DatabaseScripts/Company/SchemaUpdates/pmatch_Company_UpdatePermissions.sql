-- Permissions of table [pmatch]: the roles get no grants beyond their membership.
SELECT ''
