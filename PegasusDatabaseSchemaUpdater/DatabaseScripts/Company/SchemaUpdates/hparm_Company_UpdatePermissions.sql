-- Permissions of table [hparm]: the roles get no grants beyond their membership.
SELECT ''
