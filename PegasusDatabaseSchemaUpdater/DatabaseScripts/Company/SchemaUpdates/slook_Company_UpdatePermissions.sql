-- Permissions of table [slook]: the roles get no grants beyond their membership.
SELECT ''
