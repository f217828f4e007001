-- Permissions of table [zcontacts]: the roles get no grants beyond their membership.
SELECT ''
