-- Permissions of table [hwkpat]: the roles get no grants beyond their membership.
SELECT ''
