-- Permissions of table [lihead]: the roles get no grants beyond their membership.
SELECT ''
