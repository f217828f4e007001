-- Permissions of table [pparm]: the roles get no grants beyond their membership.
SELECT ''
