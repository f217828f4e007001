-- Permissions of table [dmnotes]: the roles get no grants beyond their membership.
SELECT ''
