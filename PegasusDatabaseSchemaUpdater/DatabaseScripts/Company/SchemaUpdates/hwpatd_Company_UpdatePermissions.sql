-- Permissions of table [hwpatd]: the roles get no grants beyond their membership.
SELECT ''
