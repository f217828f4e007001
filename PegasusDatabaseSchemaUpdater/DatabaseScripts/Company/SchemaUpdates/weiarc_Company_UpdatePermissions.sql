-- Permissions of table [weiarc]: the roles get no grants beyond their membership.
SELECT ''
