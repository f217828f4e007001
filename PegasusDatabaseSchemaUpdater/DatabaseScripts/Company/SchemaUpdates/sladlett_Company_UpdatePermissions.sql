-- Permissions of table [sladlett]: the roles get no grants beyond their membership.
SELECT ''
