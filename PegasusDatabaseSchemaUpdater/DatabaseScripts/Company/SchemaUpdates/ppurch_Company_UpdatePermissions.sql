-- Permissions of table [ppurch]: the roles get no grants beyond their membership.
SELECT ''
