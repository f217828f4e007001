-- Permissions of table [wparm]: the roles get no grants beyond their membership.
SELECT ''
