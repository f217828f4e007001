-- Permissions of table [zpool]: the roles get no grants beyond their membership.
SELECT ''
