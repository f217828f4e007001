-- Permissions of table [nparm]: the roles get no grants beyond their membership.
SELECT ''
