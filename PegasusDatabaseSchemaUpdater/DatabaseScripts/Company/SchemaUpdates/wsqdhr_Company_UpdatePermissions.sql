-- Permissions of table [wsqdhr]: the roles get no grants beyond their membership.
SELECT ''
