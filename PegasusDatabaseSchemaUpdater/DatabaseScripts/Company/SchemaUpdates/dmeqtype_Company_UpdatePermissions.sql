-- Permissions of table [dmeqtype]: the roles get no grants beyond their membership.
SELECT ''
