-- Permissions of table [dmactiv]: the roles get no grants beyond their membership.
SELECT ''
