-- Permissions of table [dmphasedet]: the roles get no grants beyond their membership.
SELECT ''
