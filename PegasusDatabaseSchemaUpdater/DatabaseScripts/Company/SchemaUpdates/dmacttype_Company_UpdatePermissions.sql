-- Permissions of table [dmacttype]: the roles get no grants beyond their membership.
SELECT ''
