-- Permissions of table [sparm]: the roles get no grants beyond their membership.
SELECT ''
