-- Permissions of table [wenrol]: the roles get no grants beyond their membership.
SELECT ''
