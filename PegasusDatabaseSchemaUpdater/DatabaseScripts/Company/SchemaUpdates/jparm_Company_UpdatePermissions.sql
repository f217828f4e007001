-- Permissions of table [jparm]: the roles get no grants beyond their membership.
SELECT ''
