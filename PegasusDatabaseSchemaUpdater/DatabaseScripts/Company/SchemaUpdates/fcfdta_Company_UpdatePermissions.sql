-- Permissions of table [fcfdta]: the roles get no grants beyond their membership.
SELECT ''
