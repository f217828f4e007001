-- Permissions of table [dparm]: the roles get no grants beyond their membership.
SELECT ''
