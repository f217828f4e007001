-- Permissions of table [pcontattr]: the roles get no grants beyond their membership.
SELECT ''
