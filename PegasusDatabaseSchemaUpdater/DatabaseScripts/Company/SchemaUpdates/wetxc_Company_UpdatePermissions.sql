-- Permissions of table [wetxc]: the roles get no grants beyond their membership.
SELECT ''
