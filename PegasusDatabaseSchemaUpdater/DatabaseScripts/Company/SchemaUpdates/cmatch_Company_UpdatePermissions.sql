-- Permissions of table [cmatch]: the roles get no grants beyond their membership.
SELECT ''
