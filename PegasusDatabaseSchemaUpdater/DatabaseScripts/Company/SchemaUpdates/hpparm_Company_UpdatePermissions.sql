-- Permissions of table [hpparm]: the roles get no grants beyond their membership.
SELECT ''
