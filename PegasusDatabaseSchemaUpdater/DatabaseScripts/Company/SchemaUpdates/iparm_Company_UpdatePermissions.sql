-- Permissions of table [iparm]: the roles get no grants beyond their membership.
SELECT ''
