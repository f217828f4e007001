-- Permissions of table [hrparm]: the roles get no grants beyond their membership.
SELECT ''
