-- Permissions of table [hdiscp]: the roles get no grants beyond their membership.
SELECT ''
