-- Permissions of table [vcomm]: the roles get no grants beyond their membership.
SELECT ''
