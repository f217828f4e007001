-- Permissions of table [jphead]: the roles get no grants beyond their membership.
SELECT ''
