-- Permissions of table [dmphase]: the roles get no grants beyond their membership.
SELECT ''
