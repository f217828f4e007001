-- Permissions of table [arhead]: the roles get no grants beyond their membership.
SELECT ''
