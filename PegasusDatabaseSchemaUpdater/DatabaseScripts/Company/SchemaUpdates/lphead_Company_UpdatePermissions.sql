-- Permissions of table [lphead]: the roles get no grants beyond their membership.
SELECT ''
