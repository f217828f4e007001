-- Permissions of table [jccode]: the roles get no grants beyond their membership.
SELECT ''
