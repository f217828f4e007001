-- Permissions of table [zcodat]: the roles get no grants beyond their membership.
SELECT ''
