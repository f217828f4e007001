-- Permissions of table [dmsamp]: the roles get no grants beyond their membership.
SELECT ''
