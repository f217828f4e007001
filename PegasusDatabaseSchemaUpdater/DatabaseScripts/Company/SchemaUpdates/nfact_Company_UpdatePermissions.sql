-- Permissions of table [nfact]: the roles get no grants beyond their membership.
SELECT ''
