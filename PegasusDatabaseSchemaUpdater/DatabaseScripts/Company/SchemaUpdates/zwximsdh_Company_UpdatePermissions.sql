-- Permissions of table [zwximsdh]: the roles get no grants beyond their membership.
SELECT ''
