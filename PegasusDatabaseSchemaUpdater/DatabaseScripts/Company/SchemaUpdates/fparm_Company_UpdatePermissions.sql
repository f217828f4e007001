-- Permissions of table [fparm]: the roles get no grants beyond their membership.
SELECT ''
