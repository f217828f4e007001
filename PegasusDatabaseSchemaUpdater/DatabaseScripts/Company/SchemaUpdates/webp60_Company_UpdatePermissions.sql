-- Permissions of table [webp60]: the roles get no grants beyond their membership.
SELECT ''
