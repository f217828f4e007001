-- Permissions of table [cparm]: the roles get no grants beyond their membership.
SELECT ''
