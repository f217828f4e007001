-- Permissions of table [fgrpcf]: the roles get no grants beyond their membership.
SELECT ''
