-- Permissions of table [hbhols]: the roles get no grants beyond their membership.
SELECT ''
