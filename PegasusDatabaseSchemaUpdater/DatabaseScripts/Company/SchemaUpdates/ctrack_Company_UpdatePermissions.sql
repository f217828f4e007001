-- Permissions of table [ctrack]: the roles get no grants beyond their membership.
SELECT ''
