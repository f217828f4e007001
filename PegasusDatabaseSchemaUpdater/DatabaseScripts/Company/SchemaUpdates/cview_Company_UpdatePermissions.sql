-- Permissions of table [cview]: the roles get no grants beyond their membership.
SELECT ''
