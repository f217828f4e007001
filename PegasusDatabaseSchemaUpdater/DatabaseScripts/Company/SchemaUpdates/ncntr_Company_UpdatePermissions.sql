-- Permissions of table [ncntr]: the roles get no grants beyond their membership.
SELECT ''
