-- Permissions of table [abatch]: the roles get no grants beyond their membership.
SELECT ''
