-- Permissions of table [scontattr]: the roles get no grants beyond their membership.
SELECT ''
