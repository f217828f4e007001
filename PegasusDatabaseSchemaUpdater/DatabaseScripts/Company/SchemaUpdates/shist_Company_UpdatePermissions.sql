-- Permissions of table [shist]: the roles get no grants beyond their membership.
SELECT ''
