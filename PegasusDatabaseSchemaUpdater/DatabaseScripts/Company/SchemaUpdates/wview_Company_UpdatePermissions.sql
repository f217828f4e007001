-- Permissions of table [wview]: the roles get no grants beyond their membership.
SELECT ''
