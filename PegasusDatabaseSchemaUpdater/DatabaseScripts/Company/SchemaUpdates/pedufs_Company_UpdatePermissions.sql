-- Permissions of table [pedufs]: the roles get no grants beyond their membership.
SELECT ''
