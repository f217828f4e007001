-- Permissions of table [jeline]: the roles get no grants beyond their membership.
SELECT ''
