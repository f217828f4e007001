-- Permissions of table [dmactres]: the roles get no grants beyond their membership.
SELECT ''
