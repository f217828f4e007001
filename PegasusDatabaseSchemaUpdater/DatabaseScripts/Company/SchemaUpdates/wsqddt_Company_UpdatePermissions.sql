-- Permissions of table [wsqddt]: the roles get no grants beyond their membership.
SELECT ''
