-- Permissions of table [jchead]: the roles get no grants beyond their membership.
SELECT ''
