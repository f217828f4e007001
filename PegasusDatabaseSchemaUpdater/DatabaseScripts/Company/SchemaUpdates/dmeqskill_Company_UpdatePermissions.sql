-- Permissions of table [dmeqskill]: the roles get no grants beyond their membership.
SELECT ''
